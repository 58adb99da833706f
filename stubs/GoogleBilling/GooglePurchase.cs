// Stand-in for the Prime31 Google in-app billing plugin's purchase record (GooglePurchase, global namespace).
// There is no store here: nothing ever hands the game a purchase, so nothing is ever paid. Only a test's own
// code may fill one in.
public class GooglePurchase
{
    public string orderId { get; set; }

    public string developerPayload { get; set; }

    public string signature { get; set; }

    public string originalJson { get; set; }
}
