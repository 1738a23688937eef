/*
 * Resizes the main navigation window with a storyboard that animates width and height. When the
 * window's top is positive, it also animates top and left, so the window grows or shrinks about
 * its center. The mode picks a duration in milliseconds. None and any unlisted mode use 1 ms,
 * which makes the change effectively immediate.
 */
using GrapeCity.Apps.Tools.C1LicenseGenerator.Enums;
using GrapeCity.Apps.Tools.C1LicenseGenerator.Variables;
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace GrapeCity.Apps.Tools.C1LicenseGenerator.Operations
{
    /// <summary>
    /// Operations for managing window size and animation speed.
    /// </summary>
    class GraphicsOperations
    {
        /// <summary>
        /// Animates the window size.
        /// </summary>
        /// <param name="aniMode">Animation mode</param>
        /// <param name="newHeight">New window height</param>
        /// <param name="newWidth">New window width</param>
        internal static void AnimateSize(double newHeight = 445, double newWidth = 576,
            AnimationMode aniMode = AnimationMode.None)
        {
            // Duration of every animation, in milliseconds.
            int speed = 0;

            switch (aniMode)
            {
                case AnimationMode.Fast:
                    speed = 100;
                    break;
                case AnimationMode.Medium:
                    speed = 200;
                    break;
                case AnimationMode.Slow:
                    speed = 300;
                    break;
                case AnimationMode.None:
                    speed = 1;
                    break;
                default:
                    speed = 1;
                    break;
            }
            // The current size and position are truncated to whole pixels before the new values
            // are computed.
            var vOld = (Int32) GlobalVariables.MainNavWindow.Height;
            var hOld = (Int32) GlobalVariables.MainNavWindow.Width;
            var yOld = (Int32) GlobalVariables.MainNavWindow.Top;
            var xOld = (Int32) GlobalVariables.MainNavWindow.Left;

            // Shifting by half the size change keeps the center fixed. For example, height 545
            // shrinking to 445 at top 100 gives yNew = 100 + (545 - 445) / 2 = 150; growing gives
            // a negative shift that moves the window up.
            var yNew = (Int32) (yOld + ((vOld - newHeight)/2));
            var xNew = (Int32) (xOld + ((hOld - newWidth)/2));

            // The storyboard and each child share one duration, so all four properties finish
            // together.
            var tmpStoryBoard = new Storyboard {Duration = new Duration(new TimeSpan(0, 0, 0, 0, speed))};

            var hDouble = new DoubleAnimation(hOld, newWidth, new Duration(new TimeSpan(0, 0, 0, 0, speed)));
            var vDouble = new DoubleAnimation(vOld, newHeight, new Duration(new TimeSpan(0, 0, 0, 0, speed)));
            var yDouble = new DoubleAnimation(yOld, yNew, new Duration(new TimeSpan(0, 0, 0, 0, speed)));
            var xDouble = new DoubleAnimation(xOld, xNew, new Duration(new TimeSpan(0, 0, 0, 0, speed)));

            Storyboard.SetTarget(hDouble, GlobalVariables.MainNavWindow);
            Storyboard.SetTargetProperty(hDouble, new PropertyPath(FrameworkElement.WidthProperty));

            Storyboard.SetTarget(vDouble, GlobalVariables.MainNavWindow);
            Storyboard.SetTargetProperty(vDouble, new PropertyPath(FrameworkElement.HeightProperty));

            Storyboard.SetTarget(yDouble, GlobalVariables.MainNavWindow);
            Storyboard.SetTargetProperty(yDouble, new PropertyPath(Window.TopProperty));

            Storyboard.SetTarget(xDouble, GlobalVariables.MainNavWindow);
            Storyboard.SetTargetProperty(xDouble, new PropertyPath(Window.LeftProperty));

            tmpStoryBoard.Children.Add(hDouble);
            tmpStoryBoard.Children.Add(vDouble);
            // The position animations are added only when yOld is above 0. At top 0 or above,
            // off-screen, the window resizes from its top-left corner instead.
            if (yOld > 0)
            {
                tmpStoryBoard.Children.Add(yDouble);
                tmpStoryBoard.Children.Add(xDouble);
            }
            // Begin starts the animation and returns at once; the method does not wait for it to
            // finish.
            tmpStoryBoard.Begin();
        }
    }
}
