using System;
using System.Data;
using Common;
using Share;
using Share.DS;
using Xunit;

namespace Share.Tests
{
    public class ShgTests
    {
        [Fact]
        public void DistrictIsRegisteredAndListed()
        {
            string place = Db.Place("Mysuru");
            SHGDistrictDS ds = new SHGDistrictDS();
            DataRow row = Db.NewRow(ds.Tables["shgDistrict"], "SHGDISTRICTID");
            row["DISTRICTID"] = place;
            row["DISTRICTCODE"] = Db.Code();
            ds.Tables["shgDistrict"].Rows.Add(row);
            Assert.True(new SHGDistrict().insert(ds, new ErrorData()));
            DataSet list = new SHGDistrict().getSHGDistrictList();
            Assert.Contains(list.Tables[0].Select(), r => r["PlaceName"].ToString() == "Mysuru");
        }
    }
}
