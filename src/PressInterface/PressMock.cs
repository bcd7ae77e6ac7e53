/*
 * Two fixed presses for tests. The first is a non-perfecting press with 20 zones of 46.5 and alley
 * zones of 70, giving PressSize 2*70 + 18*46.5 = 977. The second is a perfecting press with 32 ink
 * units and tumbler 16.
 */
namespace PressInterface
{
    public class PressMock : Press
    {
        public PressMock()
            :base("Belrero", 
                    "comment",
                    EPressType.PRESS_NONPERFECTED,
                    6,
                    46.5,
                    70,
                    20,
                    true)
        {
            ZoneCount = 20;
        }
    }

    public class PressPerfectedMock : PressPerfected
    {
        public PressPerfectedMock():
            base("PressMock",
                    "Comment",
                    EPressType.PRESS_PERFECTING ,
                    32, 
                    30.75, 
                    70, 
                    32, 
                    true, 
                    true, 16)
        {
        }
    }
}
