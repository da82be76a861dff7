using Protocols;
using UnityEngine;

/// <summary>
/// The platform the client was built for, and the hand-over to its payment.
/// </summary>
public static class PCommonLogic
{
    /// <summary>
    /// The platform the client was built for; None for a plain build.
    /// </summary>
    public static EPID PlatformID { get; set; }

    /// <summary>
    /// Hands the payment over to the platform's SDK; a build without one only logs it.
    /// </summary>
    public static void SendPaymentMessage()
    {
        Debug.Log("SendPaymentMessage: platform " + PlatformID);
    }
}
