/*
 * A textbook of one subject from one publishing house, with an optional cover image file.
 */
namespace RenraTia.TextbookInfo;

public class Textbook
{
    public int Id { get; set; }

    public string Name { get; set; }

    public int SubjectId { get; set; }

    public Subject Subject { get; set; }

    public int PublishingHouseId { get; set; }

    public PublishingHouse PublishingHouse { get; set; }

    public Guid? CoverImageId { get; set; }
}
