/*
 * Reaches one HealthVault patient's data in two ways. An application-level connection lists
 * validated patient connections. The first entry's person id then builds a person-bound
 * connection, whose authorized people give a self record to read heights from, add a height to and
 * check permissions on. The first connection then opens the same patient by record id to read
 * alternate ids and search weight items.
 */
using Microsoft.Health;
using Microsoft.Health.ItemTypes;
using Microsoft.Health.PatientConnect;
using Microsoft.Health.Web;
using Microsoft.Health.Web.Authentication;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Aggregator.Tests
{
    [TestClass]
    public class HealthVaultRecordAccessTest
    {
        [TestMethod]
        public void AccessData()
        {
            OfflineWebApplicationConnection connection = new OfflineWebApplicationConnection(new Guid("00000000-0000-0000-0000-000000000000"), new Uri("https://platform.healthvault-ppe.co.uk/platform"));
            connection.Authenticate();
            connection.Credential.CreateAuthenticatedSessionToken(connection, new Guid("00000000-0000-0000-0000-000000000000"));

            // DateTime.MinValue as the lower bound asks for every validated connection. The list
            // is indexed at 0 below, so an empty result throws.
            var patients = PatientConnection.GetValidatedConnections(connection, DateTime.MinValue);
            var validatedList = patients.ToList();
            OfflineWebApplicationConnection offlineWebApplicationConnection = new OfflineWebApplicationConnection(new Guid("00000000-0000-0000-0000-000000000000"), new Uri("https://platform.healthvault-ppe.co.uk/platform"), validatedList[0].PersonId);
            offlineWebApplicationConnection.Authenticate();
            var auth = offlineWebApplicationConnection.GetAuthorizedPeople();
            var authList = auth.ToList();
            // FirstOrDefault gives null when no authorized person has the validated person id, and
            // calling GetSelfRecord on it then throws.
            var records = authList.FirstOrDefault(p => p.PersonId == validatedList[0].PersonId).GetSelfRecord();
            var heights = records.GetItemsByType(Height.TypeId);
            heights.ToString();

            authList.FirstOrDefault(p => p.PersonId == validatedList[0].PersonId).SelectedRecord.NewItem(new Height(2));
            

            var test1 = authList.FirstOrDefault(p => p.PersonId == validatedList[0].PersonId).GetSelfRecord().QueryRecordPermissions(new List<Guid> { Height.TypeId });
            test1.GetHashCode();

            var records2 = authList[0].GetSelfRecord();

            var authRecords = authList[0].AuthorizedRecords.ToList();
            var authRecord2 = authRecords.ToList();
            
            // The same patient as above.
            HealthRecordAccessor accessor = new HealthRecordAccessor(connection, validatedList[0].RecordId);
            var alt = accessor.GetAlternateIds();
            var alt2 = HealthRecordInfo.GetFromAlternateId(connection, "1");

            var query = accessor.CreateSearcher();
            HealthRecordFilter filter = new HealthRecordFilter(Weight.TypeId);
            // The filter limits the search to items of the Weight type; GetMatchingItems runs the
            // query.
            query.Filters.Add(filter);
            var results = query.GetMatchingItems();
            results.ToList();
        }
    }
}
