/// <summary>
/// Registers for SHAKE game events and answers each one by shaking this object's position, up to
/// one unit in x and y, for one second through iTween.
/// </summary>
public class CameraSnake : GameEventBase {
    protected override void Init()
    {
        this.GameEventListener.Add(GameEventType.SHAKE, Shake);
    }
	void Start () {

    }

    private void Update() {

    }

    void Shake(GameEvent gameEvent)
    {
        iTween.ShakePosition(gameObject, new UnityEngine.Vector3(1f, 1f, 0f), 1f);
    }
}
