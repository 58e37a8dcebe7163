/*
 * A dictionary data entry: a label and value of one dictionary type, in sort order.
 */
namespace RenraTia.BasicConfiguration;

public class SysDictData
{
    public int Id { get; set; }

    public int SysDictTypeId { get; set; }

    public SysDictType SysDictType { get; set; }

    public string Label { get; set; }

    public string Value { get; set; }

    public int Sort { get; set; }
}
