/*
 * Pays the PaymentOrder named by a billing callback when its status and amount agree.
 */
using RenraTia.EntityFrameworkCore;
using RenraTia.Shared;
using Volo.Abp.DependencyInjection;

namespace RenraTia.Platform.Saas;

public class PaymentCallbackAppService(RenraTiaDbContext db) : IPaymentCallbackAppService, ITransientDependency
{
    public async Task<PaymentCallbackResultDto> HandleAsync(PaymentCallbackInput input)
    {
        var order = await db.PaymentOrders.FindAsync(input.OrderId);
        return await PaymentCallbackHandler.PayAsync(db, order, input.Status, order?.Amount == input.Amount, input.TransactionId);
    }
}
