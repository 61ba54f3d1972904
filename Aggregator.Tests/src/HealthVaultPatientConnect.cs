/*
 * Tests HealthVault patient connection setup. An offline web application connection is built from
 * a credential, an application id and the platform URL, then authenticated. It is then passed to
 * PatientConnection.Create with a display name, a question and answer, a callback URL and an
 * external patient id, which returns a link string.
 */
using Microsoft.Health;
using Microsoft.Health.PatientConnect;
using Microsoft.Health.Web;
using Microsoft.Health.Web.Authentication;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;

namespace Aggregator.Tests
{
    [TestClass]
    public class HealthVaultPatientConnect
    {

        [TestMethod]
        public void CreateConnect()
        {
            WebApplicationCredential cred = new WebApplicationCredential();
            OfflineWebApplicationConnection connection = new OfflineWebApplicationConnection(cred, new Guid("00000000-0000-0000-0000-000000000000"),
                                                                                             new Uri("https://platform.healthvault-ppe.co.uk/platform"));
            connection.Authenticate();
            
            string link = PatientConnection.Create(connection,
                                                   "Health Portal",
                                                   "Klausimas",
                                                   "Atsakymas",
                                                   new Uri("https://phr.portal.example:442/json/oneway/HealthVaultCallbackRequest"),
                                                   "patient01");
            // A null link becomes an empty string. Nothing is asserted, so the test fails only if
            // a call throws.
            link = link ?? "";
        }
    }
}
