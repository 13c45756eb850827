using UnityEngine;

/// <summary>
/// Hands every real-money purchase to the billing SDK and passes its answer on to LTUIInterface:
/// OnPaymentSuccess grants the purchase, OnPaymentFailed grants nothing.
/// </summary>
public class PaymentManager : MonoBehaviour
{
    public static PaymentManager instance;

    public PaymentSdk paymentSdk;

    void Awake()
    {
        instance = this;
        paymentSdk = new PaymentSdk();
    }

    public void StartPayment(ChargeID chargeId)
    {
        if (paymentSdk.Pay((int)chargeId))
        {
            LTUIInterface.instance.OnPaymentSuccess(chargeId);
        }
        else
        {
            LTUIInterface.instance.OnPaymentFailed(chargeId);
        }
    }
}
