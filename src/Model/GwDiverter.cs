/*
 * A diverter's ID and name, as GwDiverterDao reads them.
 */
namespace Model
{
    public class GwDiverter
    {
        public int DiverterID { get; set; }
        public string DiverterName { get; set; }
    }
}
