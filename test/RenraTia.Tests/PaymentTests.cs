/*
 * The billing callback and the enrollment payment notify, on orders the tests put into the database.
 */
using RenraTia.Education;
using RenraTia.Platform.Saas;

namespace RenraTia.Tests;

/// <summary>
/// All tests in this class share one database, so each case uses its own order id.
/// </summary>
public class PaymentTests(AppFactory factory) : IClassFixture<AppFactory>
{
    private readonly HttpClient _client = factory.CreateClient();

    [Fact]
    public async Task A_billing_callback_pays_a_pending_order_once()
    {
        // Orders are put straight into the database, so the callback finds a pending order.
        await factory.WithDbAsync(db => db.AddAsync(new PaymentOrder { Id = "B-1", Amount = 99.5m }).AsTask());

        var paid = await _client.PostJsonAsync("api/billing/callback", new { orderId = "B-1", transactionId = "T-1", amount = 99.5, status = "SUCCESS" });
        // A second callback for an order already paid still answers "success", but the asserts
        // below show the first transaction id kept.
        var again = await _client.PostJsonAsync("api/billing/callback", new { orderId = "B-1", transactionId = "T-2", amount = 99.5, status = "SUCCESS" });

        Assert.Equal(("success", "B-1"), (paid.GetProperty("code").GetString(), paid.GetProperty("orderId").GetString()));
        Assert.Equal("success", again.GetProperty("code").GetString());
        await factory.WithDbAsync(async db =>
        {
            var order = (await db.PaymentOrders.FindAsync("B-1"))!;
            Assert.Equal("T-1", order.TransactionId);
            Assert.NotNull(order.PaidTime);
        });
    }

    /// <summary>
    /// Each case fails for one reason: the order does not exist, the amount is 11 against the
    /// stored 10, or the status is CLOSED.
    /// </summary>
    [Theory]
    [InlineData(false, 10, "SUCCESS")]
    [InlineData(true, 11, "SUCCESS")]
    [InlineData(true, 10, "CLOSED")]
    public async Task A_billing_callback_for_an_unknown_order_another_amount_or_state_fails(bool known, decimal amount, string status)
    {
        // A new GUID for each case keeps orders from other cases or tests from matching.
        var orderId = Guid.NewGuid().ToString();
        if (known)
        {
            await factory.WithDbAsync(db => db.AddAsync(new PaymentOrder { Id = orderId, Amount = 10 }).AsTask());
        }

        var response = await _client.PostAsJsonAsync("api/billing/callback", new { orderId, transactionId = "T", amount, status });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Equal("fail", (await response.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("code").GetString());
        // The ?. yields null for the unknown order too, so one assert covers all three cases.
        await factory.WithDbAsync(async db => Assert.Null((await db.PaymentOrders.FindAsync(orderId))?.PaidTime));
    }

    [Fact]
    public async Task A_billing_callback_without_an_order_id_is_refused()
    {
        // With the order id left out, the request is refused with 400.
        var response = await _client.PostAsJsonAsync("api/billing/callback", new { transactionId = "T", amount = 1, status = "SUCCESS" });

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }

    [Fact]
    public async Task An_enrollment_notify_pays_an_order_whose_total_fee_matches()
    {
        // Both orders have a total fee of 100, so only the fee sent with E-2 differs.
        await factory.WithDbAsync(db => db.AddRangeAsync(new EnrollmentOrder { Id = "E-1", TotalFee = 100 }, new EnrollmentOrder { Id = "E-2", TotalFee = 100 }));

        var paid = await _client.PostJsonAsync("api/payment/wechat/notify", new { outTradeNo = "E-1", transactionId = "W-1", totalFee = 100, tradeState = "SUCCESS" });
        // A total fee of 1 against the stored 100 makes the notify fail with 400.
        var failed = await _client.PostAsJsonAsync("api/payment/wechat/notify", new { outTradeNo = "E-2", transactionId = "W-2", totalFee = 1, tradeState = "SUCCESS" });

        Assert.Equal("E-1", paid.GetProperty("orderId").GetString());
        Assert.Equal(HttpStatusCode.BadRequest, failed.StatusCode);
        // E-2 keeps a null transaction id, so the failed notify did not pay it.
        await factory.WithDbAsync(async db => Assert.Null((await db.EnrollmentOrders.FindAsync("E-2"))!.TransactionId));
    }
}
