/*
 * Finds the CRM organization's address through the hosting page's script bridge and builds a SOAP
 * client for the organization's web endpoint there. GetSoapService calls GetServerBaseUrl, so both
 * need HtmlPage.Window to carry an Xrm object.
 */
using System;
using System.ServiceModel;
using System.Windows.Browser;
using CopyRecordSettingsAreaNew.CrmService;

namespace CopyRecordSettingsAreaNew
{
    public static class SilverlightUtility
    {
        /// <summary>
        /// The organization's URL, as the page's Xrm.Page.context.getClientUrl() gives it
        /// </summary>
        public static Uri GetServerBaseUrl()
        {
            // GetProperty gives null for a missing name, so a page without Xrm, Page or context
            // fails on the next line's call.
            ScriptObject xrm = (ScriptObject)HtmlPage.Window.GetProperty("Xrm");
            ScriptObject page = (ScriptObject)xrm.GetProperty("Page");
            ScriptObject context = (ScriptObject)page.GetProperty("context");
            return new Uri((string)context.Invoke("getClientUrl"));
        }
        public static OrganizationServiceClient GetSoapService()
        {
            // TrimEnd keeps a base ending in '/org/' from producing '/org//XRMServices/...'.
            Uri serviceUrl = new Uri(GetServerBaseUrl().ToString().TrimEnd('/') + "/XRMServices/2011/Organization.svc/web");
            // An https address gets transport security; any other scheme, such as the http the
            // tests use, gets TransportCredentialOnly.
            var binding = new BasicHttpBinding(Uri.UriSchemeHttps == serviceUrl.Scheme ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.TransportCredentialOnly) { MaxReceivedMessageSize = Int32.MaxValue, MaxBufferSize = Int32.MaxValue, SendTimeout = TimeSpan.FromMinutes(10), CloseTimeout = TimeSpan.FromMinutes(10), OpenTimeout = TimeSpan.FromMinutes(10), ReceiveTimeout = TimeSpan.FromMinutes(10) };
            return new OrganizationServiceClient(binding, new EndpointAddress(serviceUrl));
        }
    }
}
