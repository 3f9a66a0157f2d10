// Stand-in for the publisher's SDK (payment and sharing). There is no store here: a payment always
// answers unpaid.
using UnityEngine;

public class SGNSDK : MonoBehaviour
{
    static SGNSDK instance;
    public static SGNSDK Instance { get { return instance; } }

    /// <summary>The event's time and message, as the server sent them.</summary>
    public static string timeEvent = string.Empty, messageEvent = string.Empty;
    /// <summary>The text that goes with a shared picture.</summary>
    public string sharePhotoMessage = string.Empty;

    /// <summary>The payments asked for.</summary>
    public int payments;

    void Awake() { instance = this; DontDestroyOnLoad(gameObject); }

    public void payment()
    {
        payments++;
        Debug.Log("SGNSDK payment: not paid");
    }

    /// <summary>Asks again for the payment that was asked for last.</summary>
    public void retry()
    {
        if (payments > 0) payment();
    }
}
