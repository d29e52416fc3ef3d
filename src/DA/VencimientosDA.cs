/*
 * Reads and updates the DJCP and CaratulaSintia MySQL tables through Dapper, with a new connection
 * from the stored connection string for each call, so calls may come in any order. The reads
 * return lists ordered by CodDJCP or by interno. CascadeUpdate rewrites the DJCP column of
 * CaratulaSintia rows and leaves the DJCP table as it is.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using MySqlConnector;

namespace ObreLia.ProcesoExcelDJCP.DA
{
    public class VencimientosDA
    {
        private readonly string ConnectionString;

        public VencimientosDA(string ConnectionString)
        {
            this.ConnectionString = ConnectionString;
        }

        public List<DJCP> GetDjcp(int top)
        {
            using (var Connection = new MySqlConnection(ConnectionString))
            {
                // LIMIT @top caps the result: with top 2 over A1, B1, C1, it gives A1 and B1.
                return Connection.Query<DJCP>("SELECT * FROM DJCP ORDER BY CodDJCP LIMIT @top", new { top }).ToList();
            }
        }

        // The field names come from the form's code; the text goes in as a parameter.
        public List<DJCP> GetDjcpByManyFields(string text, int top, string[] fields)
        {
            // Each field becomes INSTR(`field`, @text) > 0, joined with OR, so a row matches when
            // any listed field contains the text; for example {NCM, Marca} gives INSTR(`NCM`,
            // @text) > 0 OR INSTR(`Marca`, @text) > 0. An empty array leaves nothing after WHERE,
            // and the query fails.
            var Where = string.Join(" OR ", fields.Select(x => $"INSTR(`{x}`, @text) > 0"));
            using (var Connection = new MySqlConnection(ConnectionString))
            {
                return Connection.Query<DJCP>($"SELECT * FROM DJCP WHERE {Where} ORDER BY CodDJCP LIMIT @top", new { text, top }).ToList();
            }
        }

        public List<CaratulaSintia> GetCaratulasByDjcp(string djcp)
        {
            using (var Connection = new MySqlConnection(ConnectionString))
            {
                return Connection.Query<CaratulaSintia>("SELECT interno, DJCP FROM CaratulaSintia WHERE DJCP = @djcp ORDER BY interno", new { djcp }).ToList();
            }
        }

        // Returns how many items moved to the new code.
        public int CascadeUpdate(string original, string nuevo)
        {
            using (var Connection = new MySqlConnection(ConnectionString))
            {
                // Execute returns the affected row count. Only rows whose DJCP equals original are
                // touched, and nuevo need not exist in the DJCP table.
                return Connection.Execute("UPDATE CaratulaSintia SET DJCP = @nuevo WHERE DJCP = @original", new { original, nuevo });
            }
        }
    }
}
