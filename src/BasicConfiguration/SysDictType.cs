/*
 * A dictionary type: the code and name that group dictionary data entries.
 */
namespace RenraTia.BasicConfiguration;

public class SysDictType
{
    public int Id { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }

    public string? Remark { get; set; }
}
