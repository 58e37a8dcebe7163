/*
 * An uploaded file, its content kept in the database.
 */
namespace RenraTia.Shared;

public class AppFile
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public string MimeType { get; set; }

    public byte[] Content { get; set; }
}
