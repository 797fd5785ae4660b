/*
 * A WCF service contract exposing one operation that takes no parameters and returns nothing.
 */
using System.ServiceModel;

namespace TelteZo.Server.Interfaces
{
    [ServiceContract]
    public interface IDatabaseCleaningService
    {
        [OperationContract]
        void CleanDatabase();
    }
}
