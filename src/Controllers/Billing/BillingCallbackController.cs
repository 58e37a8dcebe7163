/*
 * Anonymous endpoint that accepts billing payment callbacks as JSON and lets
 * IPaymentCallbackAppService decide the outcome.
 */
using RenraTia.Platform.Saas;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace RenraTia.Controllers.Billing;

/// <summary>
/// 计费回调控制器
/// </summary>
[ApiController]
[Route("api/billing")]
public class BillingCallbackController : RenraTiaController
{
    private readonly IPaymentCallbackAppService _callbackAppService;

    public BillingCallbackController(IPaymentCallbackAppService callbackAppService)
    {
        _callbackAppService = callbackAppService;
    }

    /// <summary>
    /// 支付回调通知
    /// </summary>
    [HttpPost("callback")]
    [AllowAnonymous]
    public virtual async Task<IActionResult> CallbackAsync([FromBody] PaymentCallbackInput input)
    {
        var result = await _callbackAppService.HandleAsync(input);
        
        // Gives the same reply shape as the enrollment callback. [ApiController] already answers
        // 400 for a body that fails model validation, before HandleAsync runs.
        return result.Success 
            ? Ok(new { code = "success", message = result.Message, orderId = result.OrderId })
            : BadRequest(new { code = "fail", message = result.Message });
    }
}
