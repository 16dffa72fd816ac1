/*
 * Checks that a CADDatoArrayMgd holding two values under key 8 returns the first one added.
 */
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Xunit;

public class CADDatoArrayTests
{
    [Fact]
    public void RequestByKeyFindsFirstMatch()
    {
        var a = new CADDatoArrayMgd();
        a.Add(10, new Point3DMgd(1, 2, 3));
        a.Add(8, "L1");
        a.Add(8, "L2");
        Assert.Equal("L1", a.GetStringa(8));
        Assert.Equal(2.0, a.GetPunto(10).y);
    }
}
