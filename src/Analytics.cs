/*
 * Each method turns one event into a single formatted line through Log.ReleaseInfoFormat; the
 * transactions method writes one line per transaction.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// The game's analytics events. No analytics service is connected here, so each event goes to the log.
public class Analytics
{
    public void LogError(string message, string details = null)
    {
        Log.ReleaseInfoFormat("Analytics error: {0}\n{1}", message, details);
    }

    public void LogGameClicksInfo(string click)
    {
        Log.ReleaseInfoFormat("Analytics click: {0}", click);
    }

    public void LogSocialAction(string network, string action)
    {
        Log.ReleaseInfoFormat("Analytics social: {0} {1}", network, action);
    }

    public void LogInAppPurchase(string stage, PurchaseSource source, InAppProductInfo product)
    {
        // product must not be null, since its Sku and Price are read directly.
        Log.ReleaseInfoFormat("Analytics purchase {0}: {1} from {2} ({3})", stage, product.Sku, source, product.Price);
    }

    public void LogInAppPurchaseError(string stage, string reason)
    {
        Log.ReleaseInfoFormat("Analytics purchase error: {0} {1}", stage, reason);
    }

    public void LogInAppPurchaseTransactions(List<PurchaseTransaction> transactions)
    {
        // A null list returns without logging, and an empty one logs nothing because the loop
        // never runs; each transaction is written through its own string form.
        if (transactions == null)
        {
            return;
        }
        foreach (var transaction in transactions)
        {
            Log.ReleaseInfoFormat("Analytics purchase: {0}", transaction);
        }
    }
}
