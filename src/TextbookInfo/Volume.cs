/*
 * A volume of a textbook, with an optional cover image file.
 */
namespace RenraTia.TextbookInfo;

public class Volume
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int TextbookId { get; set; }

    public Textbook Textbook { get; set; }

    public int SubjectId { get; set; }

    public Subject Subject { get; set; }

    public Guid? CoverImageId { get; set; }
}
