/*
 * One CaratulaSintia row as Dapper maps it: an interno and its DJCP code.
 */
namespace ObreLia.ProcesoExcelDJCP.DA
{
    public class CaratulaSintia
    {
        public string interno { get; set; }
        public string DJCP { get; set; }
    }
}
