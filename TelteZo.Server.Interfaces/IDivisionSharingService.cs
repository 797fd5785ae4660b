/*
 * A WCF service contract with one parameterless operation that returns nothing.
 */
using System.ServiceModel;

namespace TelteZo.Server.Interfaces
{
    [ServiceContract]
    public interface IDivisionSharingService
    {
        [OperationContract]
        void ShareDivisionsIfCorrectHour();
    }
}
