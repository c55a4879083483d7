// Stands in for the MindWorks Nimbus driver runtime's error service: it makes the IVI exceptions that a driver throws.
using Ivi.Driver;

namespace MindWorks.Nimbus
{
    /// <summary>
    /// Makes the exceptions that a driver throws, each naming what failed.
    /// </summary>
    public static class ErrorService
    {
        public static IdQueryFailedException IdQuery()
        {
            return new IdQueryFailedException("The instrument is not a model that the driver supports.");
        }

        public static OperationNotSupportedException OperationNotSupported(string interfaceName, string memberName)
        {
            return new OperationNotSupportedException(string.Format("{0}.{1} is not supported.", interfaceName, memberName));
        }

        public static OperationNotSupportedException OperationNotSupportedForModel(string typeName, string memberName, string model)
        {
            return new OperationNotSupportedException(string.Format("{0}.{1} is not supported by model {2}.", typeName, memberName, model));
        }

        public static OperationNotSupportedException OperationNotAvailableInSimulationMode(string memberName)
        {
            return new OperationNotSupportedException(string.Format("{0} is not available in simulation mode.", memberName));
        }

        public static UnexpectedResponseException UnexpectedResponse()
        {
            return UnexpectedResponse("The instrument's response could not be read.");
        }

        public static UnexpectedResponseException UnexpectedResponse(string message)
        {
            return new UnexpectedResponseException(message);
        }
    }
}
