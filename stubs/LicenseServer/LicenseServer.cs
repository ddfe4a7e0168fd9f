// Stand-in for the vendor's licence server, which cannot be reached from here. It is not the vendor's code:
// it answers every check and every activation with a refusal, so the program always runs as the evaluation edition.
namespace Torvinia.Licensing
{
    public static class LicenseServer
    {
        public const string Refusal = "The licence server refused the request: no valid licence for this product.";

        // Is this machine activated for the product?
        public static bool Check(string productCode, string machineId, out string answer)
        {
            answer = Refusal;
            return false;
        }

        // Activate the product on this machine with a licence key.
        public static bool Activate(string productCode, string key, string machineId, out string answer)
        {
            answer = Refusal;
            return false;
        }
    }
}
