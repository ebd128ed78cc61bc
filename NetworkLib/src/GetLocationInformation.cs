/*
 * Fetches location details from a web service whose address comes from application settings, and
 * fills a LocationInformation object with values picked by position from the reply. Progress moves
 * to 50 once the response arrives and to 100 after parsing. Any failure, including a reply that is
 * too short, is raised as a command error and leaves progress where it stopped.
 */
using System;
using System.Net;
using System.IO;

namespace NetworkLib
{
    public class LocationInformation
    {
        public string Country { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Lat { get; set; }
        public string Long { get; set; }
        public string TimeZone { get; set; }
    }

    public class GetLocationInformation : BaseProgressCommand
    {
        public LocationInformation Info { get; private set; }

        public GetLocationInformation(LocationInformation info = null)
        {
            // A caller that passes its own object keeps a reference that is filled in place when
            // the command runs.
            Info = info ?? new LocationInformation();

            description = "Fetching Localisation Information";
        }

        protected override void OnDo()
        {
            try
            {
                // The key in the query of the address setting must be replaced for the service to answer.
                WebRequest req = WebRequest.Create(Properties.Settings.Default.LocationServiceAddress);
                // The request carries the current user's default credentials.
                req.Credentials = CredentialCache.DefaultCredentials;
                WebResponse resp = req.GetResponse();

                progress = 50;

                StreamReader sr = new StreamReader(resp.GetResponseStream());

                // An abort after the response arrives closes the reader and the response, then
                // returns with Info unchanged and progress left at 50.
                if (bAbort)
                {
                    sr.Close();
                    resp.Close();
                    return;
                }

                string res = sr.ReadToEnd();

                // The reply is semicolon separated; fields 4 to 10 are read by position, and a
                // shorter reply throws and is reported as an error.
                string[] response = res.Split(';');

                resp.Close();
                sr.Close();
                sr.Dispose();

                Info.Country = response[4];
                Info.Province = response[5];
                Info.City = response[6];
                // Field 7 of the reply is skipped.
                Info.Lat = response[8];
                Info.Long = response[9];
                Info.TimeZone = response[10];
                progress = 100;
            }
            catch (Exception e)
            {
                RaiseCommandError(new CommandEventArgs(CommandEvent.Error, e.Message));
            }
        }
    }
}
