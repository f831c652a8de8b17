using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
}
