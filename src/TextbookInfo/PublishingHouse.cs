/*
 * A publishing house of textbooks.
 */
namespace RenraTia.TextbookInfo;

public class PublishingHouse
{
    public int Id { get; set; }

    public string Name { get; set; }
}
