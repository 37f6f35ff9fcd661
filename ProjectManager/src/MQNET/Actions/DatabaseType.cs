/*
 * Defines an enumeration of database types holding exactly one member.
 */
namespace MQNET.Actions
{
    public enum DatabaseType
    {
        MsAccess
    }
}
