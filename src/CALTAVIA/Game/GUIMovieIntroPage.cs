/*
 * Holds the text labels of one intro page, which GUIMovieIntro fills and fades.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMovieIntroPage : GUIView
    {
        public UILabel[] lines;
    }
}
