/*
 * An enrollment order, keyed by its out_trade_no, with its total fee in fen; paid once TransactionId and PaidTime are set.
 */
using RenraTia.Shared;

namespace RenraTia.Education;

public class EnrollmentOrder : IPayableOrder
{
    public string Id { get; set; }

    public int TotalFee { get; set; }

    public string? TransactionId { get; set; }

    public DateTime? PaidTime { get; set; }
}
