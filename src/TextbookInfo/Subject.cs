/*
 * A school subject that textbooks, volumes and units belong to.
 */
namespace RenraTia.TextbookInfo;

public class Subject
{
    public int Id { get; set; }

    public string Name { get; set; }
}
