// Stand-in for the Bazaar store plugin's BazaarSkuInfo, a product's store listing.
namespace BazaarPlugin
{
    public class BazaarSkuInfo
    {
        public string ProductId { get; set; }

        public string Price { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }
    }
}
