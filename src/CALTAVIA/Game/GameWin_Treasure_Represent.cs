using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
}
