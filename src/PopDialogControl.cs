using UnityEngine;

/// <summary>
/// Pops dialogs over the current scene.
/// </summary>
public class PopDialogControl : ControlsBase<PopDialogControl>
{
    public delegate void Callback();

    /// <summary>
    /// Shows a tips dialog with the text. TipsDialogView has no buttons of its own, so the
    /// callbacks are not called from here.
    /// </summary>
    public void popTipsDialog(string text, Callback sure, Callback cancel)
    {
        GameObject dialog = Object.Instantiate(ResourcesLoad.Load<GameObject>("Prefab/Ui/TipsDialog"));
        dialog.GetComponent<TipsDialogView>().m_Content.text = text;
    }
}
