/*
 * Picks the SignalR user id for a connection from the first matching claim, so a message sent to
 * that user reaches every connection the user has open.
 */
using Microsoft.AspNetCore.SignalR;
using Volo.Abp.Security.Claims;

namespace RenraTia.HttpApi.Hubs;

/// <summary>
/// SignalR UserId 提供器：依次使用 ABP UserId 声明、sub 声明、NameIdentifier 声明；
/// 未认证时返回 null。
/// </summary>
public class RenraTiaUserIdProvider : IUserIdProvider
{
    public string? GetUserId(HubConnectionContext connection)
    {
        var user = connection.User;
        if (user?.Identity?.IsAuthenticated != true)
        {
            return null;
        }

        // Example: a token carrying only the claim sub=42 yields "42".
        return user.FindFirst(AbpClaimTypes.UserId)?.Value
               ?? user.FindFirst("sub")?.Value
               ?? user.FindFirst(System.Security.Claims.ClaimTypes.NameIdentifier)?.Value;
    }
}
