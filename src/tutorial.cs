/// <summary>
/// tutorialMode is set while a tutorial hint is up; it holds the level's buttons and growth.
/// </summary>
public class tutorial
{
    public static bool tutorialMode;
}
