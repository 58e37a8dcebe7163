/*
 * A unit of a textbook volume, in sort order, with an optional cover image file.
 */
namespace RenraTia.TextbookInfo;

public class Unit
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int Sort { get; set; }

    public int VolumeId { get; set; }

    public Volume Volume { get; set; }

    public int TextbookId { get; set; }

    public Textbook Textbook { get; set; }

    public int SubjectId { get; set; }

    public Subject Subject { get; set; }

    public Guid? CoverImageId { get; set; }
}
