/// <summary>
/// Indexes into SoundManager.Clips: 0 is the menu music, 3 the click, 4 the camera, 5 to 17
/// the items and voices.
/// </summary>
public enum AudioType
{
    GameBG = 1,
    lcbg = 2,
    LevelComplete = 18
}
