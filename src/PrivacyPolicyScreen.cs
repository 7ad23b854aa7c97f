/*
 * Privacy consent screen: the back action counts as declining and raises OnDeclined, while
 * accepting raises OnAgreed. The link handlers open the external terms and policy pages.
 */
using System;

public class PrivacyPolicyScreen : ScreenController
{
    public Action OnDeclined;
    public Action OnAgreed;

    public override void OnBackPressed()
    {
        OnDeclined.Fire();
    }

    public void OnTermsOfServiceClick()
    {
        systemTools.OpenUrl("http://publisher.example/terms-of-use/");
    }

    public void OnPrivacyPolicyClick()
    {
        systemTools.OpenUrl("http://publisher.example/privacy-policy/");
    }

    public void OnAcceptClick()
    {
        OnAgreed.Fire();
    }

}
