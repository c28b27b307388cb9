/*
 * Enumerates six value kinds, from text to boolean, for metadata fields.
 */
namespace TalreTo.bean
{

    public enum MetadataFieldType
    {
        Text,
        Double,
        Integer,
        Date,
        User,
        Boolean
    }
}
