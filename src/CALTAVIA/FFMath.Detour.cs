namespace CALTAVIA
{
    // The fight math types meet the navigation mesh's vector here.
    public partial struct FFVector3
    {
        public static explicit operator detour.dtVector3(FFVector3 v)
        {
            return new detour.dtVector3(v.x, v.y, v.z);
        }

        public static explicit operator FFVector3(detour.dtVector3 v)
        {
            return new FFVector3(v.x, v.y, v.z);
        }
    }
}
