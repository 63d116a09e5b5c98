using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        public static implicit operator ObscuredInt(int value) { throw new NotImplementedException(); }
        public static implicit operator int(ObscuredInt value) { throw new NotImplementedException(); }
    }
}
