/*
 * Handles a billing payment callback for a PaymentOrder.
 */
using RenraTia.Shared;

namespace RenraTia.Platform.Saas;

public interface IPaymentCallbackAppService
{
    Task<PaymentCallbackResultDto> HandleAsync(PaymentCallbackInput input);
}
