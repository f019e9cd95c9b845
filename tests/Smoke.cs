using Xunit;
public class Smoke { [Fact] public void Builds() { Assert.Equal(MELTAZA.ELNOREN.Tools.DeviceType.TTSocket, (MELTAZA.ELNOREN.Tools.DeviceType)1); } }
