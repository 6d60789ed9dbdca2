/*
 * A stored setting row; GwSettingDao returns the one with the latest UpdateTime.
 */
using System;

namespace Model
{
    public class GwSetting
    {
        public int SettingID { get; set; }
        public string SettingData { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}
