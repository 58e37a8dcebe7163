/*
 * A SignalR hub that accepts only authenticated connections and logs each new connection's id,
 * user identifier and authentication type. It also holds the event names that server code and
 * clients must agree on, so renaming either string breaks existing subscribers.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;

namespace RenraTia.HttpApi.Hubs;

/// <summary>
/// SignalR Hub：需要认证，连接建立时记录连接信息。
/// </summary>
[Authorize]
public class RenraTiaMessageHub : Hub
{
    /// <summary>
    /// 接收消息事件名称（前端按此名订阅）。
    /// </summary>
    public const string ReceiveMessageEvent = "ReceiveMessage";

    /// <summary>
    /// 导出完成推送事件名。
    /// </summary>
    public const string ExportCompletedEvent = "ExportCompleted";

    private readonly ILogger<RenraTiaMessageHub> _logger;

    public RenraTiaMessageHub(ILogger<RenraTiaMessageHub> logger)
    {
        _logger = logger;
    }

    public override Task OnConnectedAsync()
    {
        // UserIdentifier is whatever the registered IUserIdProvider returned and may be null.
        _logger.LogInformation(
            "SignalR 连接建立：ConnectionId={ConnectionId}，UserId={UserId}，认证类型={AuthType}",
            Context.ConnectionId, Context.UserIdentifier, Context.User?.Identity?.AuthenticationType);
        return base.OnConnectedAsync();
    }
}
