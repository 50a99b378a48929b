using UnityEngine;

/// <summary>
/// The alert dialog. Callers set the statics and subscribe to the confirm event before they open
/// it; confirm raises the event and closes the dialog, close only closes it.
/// </summary>
public class AlertDialogManager : MonoBehaviour
{
    public delegate void OnClickEvent();
    public static event OnClickEvent AlertDialogConfirmButtonClicked;

    public static string descriptionText;
    public static bool shouldShowCoinWidget;
    public static bool enableCloseButton;

    public UILabel descriptionLabel;
    public GameObject coinWidget;
    public GameObject closeButton;

    void Start()
    {
        descriptionLabel.text = descriptionText;
        coinWidget.SetActive(shouldShowCoinWidget);
        closeButton.SetActive(enableCloseButton);
    }

    public void confirmButtonClicked()
    {
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }

    public void closeButtonClicked()
    {
        Destroy(transform.root.gameObject);
    }
}
