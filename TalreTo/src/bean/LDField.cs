/*
 * Converts one server attribute record into a typed field. The constructor reads the numeric type
 * code, picks the matching MetadataFieldType and copies only the value member that this code uses.
 * Value stays null when the server marked the value absent or sent a date that does not parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TalreTo.Document;

namespace TalreTo.bean
{
    /// <summary>
    /// One extended attribute of a document, with its value typed as its MetadataFieldType.
    /// Type codes from the server: 0 string, 1 integer, 2 double, 3 date, 4 user, 5 boolean.
    /// </summary>
    public class LDField
    {
        public LDField(WSAttribute attribute)
        {
            Name = attribute.name;
            Users = new List<LDUser>();
            switch (attribute.type)
            {
                case 1:
                    Type = MetadataFieldType.Integer;
                    // An absent value stays null rather than the member's default, so a caller can
                    // tell "no value" from zero.
                    Value = attribute.intValueSpecified ? (object)attribute.intValue : null;
                    break;
                case 2:
                    Type = MetadataFieldType.Double;
                    Value = attribute.doubleValueSpecified ? (object)attribute.doubleValue : null;
                    break;
                case 3:
                    Type = MetadataFieldType.Date;
                    DateTime date;
                    // The invariant culture makes the result independent of the user's locale; a
                    // null or unparsable string leaves Value null.
                    if (DateTime.TryParse(attribute.dateValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        Value = date;
                    break;
                case 4:
                    Type = MetadataFieldType.User;
                    // Value keeps only the user's ID, while Users also pairs that ID with the
                    // display name taken from stringValue.
                    if (attribute.intValueSpecified)
                    {
                        Value = attribute.intValue;
                        Users.Add(new LDUser { Id = attribute.intValue, FullName = attribute.stringValue });
                    }
                    break;
                case 5:
                    Type = MetadataFieldType.Boolean;
                    // Only 1 means true, so 0, 2 or any other number gives false.
                    Value = attribute.intValueSpecified ? (object)(attribute.intValue == 1) : null;
                    break;
                // Code 0 and every unknown code fall back to text.
                default:
                    Type = MetadataFieldType.Text;
                    Value = attribute.stringValue;
                    break;
            }
        }

        public string Name { get; set; }
        public MetadataFieldType Type { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Set only in the constructor, so the list is never null, and it holds at most one user.
        /// </summary>
        public List<LDUser> Users { get; private set; }
    }
}
