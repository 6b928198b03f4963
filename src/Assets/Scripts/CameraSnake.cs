public class CameraSnake : GameEventBase {
    protected override void Init()
    {
        this.GameEventListener.Add("game_over_snake", Snake);
    }
	void Start () {

    }

    private void Update() {

    }

    void Snake(GameEvent gameEvent)
    {
        iTween.ShakePosition(gameObject, new UnityEngine.Vector3(1f, 1f, 0f), 1f);
    }
}
