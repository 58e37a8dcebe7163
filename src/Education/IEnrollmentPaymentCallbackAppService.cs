/*
 * Handles an enrollment payment notification for an EnrollmentOrder.
 */
using RenraTia.Shared;

namespace RenraTia.Education;

public interface IEnrollmentPaymentCallbackAppService
{
    Task<PaymentCallbackResultDto> HandleAsync(EnrollmentPaymentCallbackInput input);
}
