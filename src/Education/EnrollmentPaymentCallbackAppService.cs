/*
 * Pays the EnrollmentOrder named by a notification's out_trade_no when its state and total fee agree.
 */
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.DependencyInjection;

namespace RenraTia.Education;

public class EnrollmentPaymentCallbackAppService(RenraTiaDbContext db) : IEnrollmentPaymentCallbackAppService, ITransientDependency
{
    public async Task<PaymentCallbackResultDto> HandleAsync(EnrollmentPaymentCallbackInput input)
    {
        var order = await db.EnrollmentOrders.FindAsync(input.OutTradeNo);
        return await PaymentCallbackHandler.PayAsync(db, order, input.TradeState, order?.TotalFee == input.TotalFee, input.TransactionId);
    }
}
