// Stand-in for the SIS in-app purchase store's DBManager (billing): nothing is ever bought, so every item reads unpaid.
namespace SIS
{
    public class DBManager
    {
        public static bool isPurchased(string id) { return false; }
    }
}
