using UnityEngine;

/// <summary>
/// The insufficient-coins dialog: shows descriptionText; its OK button raises the event and closes
/// the dialog.
/// </summary>
public class InsufficientAmountDialogListener : MonoBehaviour
{
    public static event AlertDialogManager.OnClickEvent AlertDialogConfirmButtonClicked;
    public static string descriptionText;

    public UILabel descriptionLabel;

    void Start()
    {
        descriptionLabel.text = descriptionText;
    }

    public void okButtonClicked()
    {
        if (AlertDialogConfirmButtonClicked != null)
        {
            AlertDialogConfirmButtonClicked();
        }
        Destroy(transform.root.gameObject);
    }
}
