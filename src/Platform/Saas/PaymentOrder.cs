/*
 * A billing order, keyed by its order id; paid once TransactionId and PaidTime are set.
 */
using RenraTia.Shared;

namespace RenraTia.Platform.Saas;

public class PaymentOrder : IPayableOrder
{
    public string Id { get; set; }

    public decimal Amount { get; set; }

    public string? TransactionId { get; set; }

    public DateTime? PaidTime { get; set; }
}
