/*
 * One DJCP table row, filled by Dapper by column name; CaratulaSintia rows point to it through
 * CodDJCP.
 */
namespace ObreLia.ProcesoExcelDJCP.DA
{
    public class DJCP
    {
        public string CodDJCP { get; set; }
        public string NCM { get; set; }
        public string Marca { get; set; }
        public string Modelo { get; set; }
        public string Origen { get; set; }
    }
}
