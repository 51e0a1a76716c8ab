/// <summary>
/// The scenes' buttons.
/// </summary>
public class SceneButtons : Buttons {

}
