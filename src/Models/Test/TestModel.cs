/*
 * A plain data holder pairing a name with a birth date.
 */
namespace RenraTia.Models.Test;

public class TestModel
{
    public string Name { get; set; }

    public DateTime BirthDate { get; set; }
}
