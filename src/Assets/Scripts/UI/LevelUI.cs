/*
 * Shows "Level-N" from GlobalVariable.currentLevel on Start and again in the LEVEL_UP handler, so
 * level 3 shows "Level-3".
 */
using UnityEngine;

public class LevelUI : GameEventBase {

    private UILabel level;
    protected override void Init()
    {
            GameEventListener.Add(GameEventType.LEVEL_UP, ChangeValue);
        level = GetComponent<UILabel>();
	} 
	// Use this for initialization
	void Start () {
            level.text = "Level-" + GlobalVariable.currentLevel;

    }
    private void ChangeValue(GameEvent gameEvent) {
        level.text = "Level-" + GlobalVariable.currentLevel;
    }
}
