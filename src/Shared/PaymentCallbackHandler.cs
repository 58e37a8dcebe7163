/*
 * The rules both payment callbacks follow: an unknown order, a state other than SUCCESS or a
 * differing amount fails and leaves the order as it is; a paid order stays paid; otherwise the
 * order is marked paid with the transaction id.
 */
using RenraTia.EntityFrameworkCore;

namespace RenraTia.Shared;

public interface IPayableOrder
{
    string Id { get; }

    string? TransactionId { get; set; }

    DateTime? PaidTime { get; set; }
}

public class PaymentCallbackResultDto
{
    public bool Success { get; set; }

    public string Message { get; set; }

    public string? OrderId { get; set; }
}

public static class PaymentCallbackHandler
{
    public const string SuccessState = "SUCCESS";

    public static async Task<PaymentCallbackResultDto> PayAsync(
        RenraTiaDbContext db, IPayableOrder? order, string state, bool amountMatches, string transactionId)
    {
        if (order == null)
        {
            return new PaymentCallbackResultDto { Message = "订单不存在" };
        }

        if (state != SuccessState)
        {
            return new PaymentCallbackResultDto { Message = "支付未成功" };
        }

        if (!amountMatches)
        {
            return new PaymentCallbackResultDto { Message = "支付金额与订单不符" };
        }

        if (order.PaidTime != null)
        {
            return new PaymentCallbackResultDto { Success = true, Message = "订单已支付", OrderId = order.Id };
        }

        order.TransactionId = transactionId;
        order.PaidTime = DateTime.Now;
        await db.SaveChangesAsync();
        return new PaymentCallbackResultDto { Success = true, Message = "支付成功", OrderId = order.Id };
    }
}
