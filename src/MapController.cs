/*
 * Drives the map screen: Awake sets up QuadLife and registers BackPressed as the back handler,
 * Start wires the panel callbacks and picks the map panels or the story win panel by whether the
 * game is completed, and Update and OnGUI hand every frame to QuadLife. The _skillShowed flag, set
 * in ShowSkillPanel and cleared in CloseSkillPanel, decides what back does.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    public MapPanel MapPanel;
    public MapControlPanel MapControlPanel;
    public SkillPanel SkillPanel;
    public StoryWinPanel StoryWinPanel;

    public LevelTransparentPanel TransparentPanel;

    public AudioClip AudioClick;

    private AudioSource _audio;

    private bool _skillShowed;

    private void Awake()
    {
        QuadLife.Init();
        QuadLife.ScreenInit(BackPressed);
    }

    // Use this for initialization
    private void Start()
    {
        _audio = GetComponent<AudioSource>();
        MapPanel.InitEvents();
        // The control panel gets ShowSkillPanel and the skill panel gets CloseSkillPanel, so
        // opening and closing the skill view both run through this class and keep _skillShowed in
        // step.
        MapControlPanel.InitEvents(ShowSkillPanel);
        TransparentPanel.Self.SetDepth(6000);
        SkillPanel.InitEvents(CloseSkillPanel);
        // On a completed game all four map-side panels are disabled or hidden and only the story
        // win panel is shown; otherwise just the win panel is hidden.
        if (QuadLife.PlayerData.IsGameCompleted)
        {
            MapPanel.SetEnable(false);
            MapPanel.SetVisible(false);

            MapControlPanel.SetEnable(false);
            MapControlPanel.SetVisible(false);

            SkillPanel.SetEnable(false);
            SkillPanel.SetVisible(false);

            TransparentPanel.SetVisible(false);

            StoryWinPanel.SetEnable(true);
            StoryWinPanel.SetVisible(true);
        }
        else
        {
            StoryWinPanel.SetEnable(false);
            StoryWinPanel.SetVisible(false);
        }
        QuadLife.OnScreenLoaded();
    }

    public void OnApplicationPause(bool pausing)
    {
        QuadLife.GameLife.OnApplicationPause(pausing);
    }

    private void BackPressed()
    {
        // While the skill panel is open, back closes it through the panel rather than leaving for
        // the menu.
        if (_skillShowed) SkillPanel.OnClose();
        else QuadLife.GoToMenu();
    }

    private void ShowTransparentPanel(bool show)
    {
    }

    private void ShowSkillPanel()
    {
        ShowTransparentPanel(true);
        MapPanel.SetEnable(false);
        MapControlPanel.SetEnable(false);
        SkillPanel.ShowPanel();
        AudioSource.PlayClipAtPoint(AudioClick, Vector3.zero);
        _skillShowed = true;
    }

    private void CloseSkillPanel()
    {
        ShowTransparentPanel(false);
        // Re-enables the two panels that ShowSkillPanel disabled, undoing it step for step.
        MapPanel.SetEnable(true);
        MapControlPanel.SetEnable(true);
        SkillPanel.HidePanel();
        AudioSource.PlayClipAtPoint(AudioClick, Vector3.zero);
        _skillShowed = false;
    }

    // Update is called once per frame
    private void Update()
    {
        QuadLife.Update();
    }

    private void OnGUI()
    {
        QuadLife.OnGUI();
    }
}
