// Stand-ins for the outside services the game calls (not the real ones): the ads service and the
// app store's billing. Neither shows or charges anything.
using UnityEngine;

// The ads service: a video ad asked for is only written to Host.Events.
public class AdManagerScript : MonoBehaviour
{
    public static AdManagerScript Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowVideo()
    {
        Host.Events.Add("ad video");
    }
}

// The app store: every purchase answers unpaid. Only a test's own call can make it answer paid
// (AnswersPaid is seen by the tests alone, and every Host.Start clears it).
public static class AppStore
{
    internal static bool AnswersPaid;

    // True when the product was paid for.
    public static bool Purchase(string productId)
    {
        Host.Events.Add("purchase " + productId + (AnswersPaid ? " paid" : " unpaid"));
        return AnswersPaid;
    }
}
