using UnityEngine;

/// <summary>
/// The game screen: reads the level played at its start and receives the touch input.
/// </summary>
public class GamePlayController : Singleton<GamePlayController>, IGameInputControl
{
    public GameObject scoreRibbon;
    public bool isCheckColorGrid;
    // The object touched on BEGIN, let go on END or CANCEL.
    public GameObject selectedObject;

    private TouchInputHandler m_touchInputHandler;

    void Awake()
    {
        new ReadJson().ReadDataJson(Resources.Load<TextAsset>("levels").text, Contance.NUMBER_LEVEL - 1);
        m_touchInputHandler = FindObjectOfType<TouchInputHandler>();
        m_touchInputHandler.inputReceiver = this;
    }

    void Update()
    {
        m_touchInputHandler.UpdateUserInput();
    }

    public void UpdateInput(Vector2 position, GameObject obj, GameEnum.InputState state)
    {
        if (state == GameEnum.InputState.BEGIN)
            selectedObject = obj;
        else if (state == GameEnum.InputState.END || state == GameEnum.InputState.CANCEL)
            selectedObject = null;
    }
}
