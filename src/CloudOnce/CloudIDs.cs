// Auto-generated on 2018-04-18 18:48:50 UTC

namespace CloudOnce
{
    public static partial class CloudIDs
    {
    }
}
