/*
 * Lists every diverter's ID and name ordered by DiverterID; only those two columns are read into
 * each object.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwDiverterDao : DaoBase
    {
        public List<GwDiverter> LoadList()
        {
            return QueryList(reader => new GwDiverter { DiverterID = reader.GetInt("DiverterID"), DiverterName = reader.GetString("DiverterName") }, "SELECT DiverterID, DiverterName FROM GwDiverter ORDER BY DiverterID");
        }
    }
}
