/*
 * Defines an enumeration of broker states with one member, Failed.
 */
namespace MQNET.Actions
{
    public enum BrokerState
    {
        Failed
    }
}
