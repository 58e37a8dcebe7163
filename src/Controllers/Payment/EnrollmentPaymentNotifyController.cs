/*
 * Receives enrollment payment notifications as a JSON body on an anonymous endpoint. It hands them
 * to IEnrollmentPaymentCallbackAppService and turns the result into an HTTP reply.
 */
using RenraTia.Education;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace RenraTia.Controllers.Payment;

/// <summary>
/// 微信报名支付回调控制器
/// </summary>
[ApiController]
[Route("api/payment/wechat")]
public class EnrollmentPaymentNotifyController : RenraTiaController
{
    private readonly IEnrollmentPaymentCallbackAppService _callbackAppService;

    public EnrollmentPaymentNotifyController(IEnrollmentPaymentCallbackAppService callbackAppService)
    {
        _callbackAppService = callbackAppService;
    }

    /// <summary>
    /// 微信报名支付回调通知
    /// </summary>
    [HttpPost("notify")]
    [AllowAnonymous]
    public virtual async Task<IActionResult> NotifyAsync([FromBody] EnrollmentPaymentCallbackInput input)
    {
        var result = await _callbackAppService.HandleAsync(input);
        // On success it returns 200 with code success, the message and the order id. On failure it
        // returns 400 with code fail and only the message, without the order id.
        return result.Success
            ? Ok(new { code = "success", message = result.Message, orderId = result.OrderId })
            : BadRequest(new { code = "fail", message = result.Message });
    }
}
