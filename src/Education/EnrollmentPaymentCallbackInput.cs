/*
 * The body of an enrollment payment notification; TotalFee is in fen.
 */
namespace RenraTia.Education;

public class EnrollmentPaymentCallbackInput
{
    public string OutTradeNo { get; set; }

    public string TransactionId { get; set; }

    public int TotalFee { get; set; }

    public string TradeState { get; set; }
}
