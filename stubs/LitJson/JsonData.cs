// Stand-in for LitJson's JsonData: the one type that src/3rd-party/LitJson names (LitJson is not served
// by the package registry).
namespace LitJson
{
    public class JsonData
    {
    }
}
