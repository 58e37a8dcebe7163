/*
 * The body of a billing payment callback.
 */
namespace RenraTia.Platform.Saas;

public class PaymentCallbackInput
{
    public string OrderId { get; set; }

    public string TransactionId { get; set; }

    public decimal Amount { get; set; }

    public string Status { get; set; }
}
