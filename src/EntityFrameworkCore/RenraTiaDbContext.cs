/*
 * The SQLite database of the service.
 */
using Microsoft.EntityFrameworkCore;
using RenraTia.BasicConfiguration;
using RenraTia.Education;
using RenraTia.Platform.Saas;
using RenraTia.Shared;
using RenraTia.TextbookInfo;

namespace RenraTia.EntityFrameworkCore;

/// <summary>
/// Options come from AddDbContext in RenraTiaHttpApiHostModule, which uses SQLite with the
/// "Default" connection string. The tables are made at start by EnsureCreated.
/// </summary>
public class RenraTiaDbContext(DbContextOptions<RenraTiaDbContext> options) : DbContext(options)
{
    /// <summary>
    /// Each property calls Set&lt;T&gt;() when read. CrudAppService reaches the same sets through
    /// Db.Set&lt;TEntity&gt;() instead of these properties.
    /// </summary>
    public DbSet<SysDictType> SysDictTypes => Set<SysDictType>();

    public DbSet<SysDictData> SysDictDatas => Set<SysDictData>();

    public DbSet<PublishingHouse> PublishingHouses => Set<PublishingHouse>();

    public DbSet<Subject> Subjects => Set<Subject>();

    public DbSet<Textbook> Textbooks => Set<Textbook>();

    public DbSet<Volume> Volumes => Set<Volume>();

    public DbSet<Unit> Units => Set<Unit>();

    /// <summary>
    /// Holds uploaded file bytes, written and read by FileCrudAppService.
    /// </summary>
    public DbSet<AppFile> AppFiles => Set<AppFile>();

    /// <summary>
    /// Both order sets are looked up by string key in the payment callback services.
    /// </summary>
    public DbSet<PaymentOrder> PaymentOrders => Set<PaymentOrder>();

    public DbSet<EnrollmentOrder> EnrollmentOrders => Set<EnrollmentOrder>();
}
