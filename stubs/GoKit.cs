// Stand-in for the GoKit tween add-on: only the positionTo extension the game calls. The tween
// moves the transform from where it is to the end point over the given seconds of game time
// (Time.deltaTime, so it stops with timeScale 0) and ends exactly on the end point.
using UnityEngine;

public static class GoKitTweenExtensions
{
    public static void positionTo(this Transform self, float duration, Vector3 endValue, bool isRelative = false)
    {
        Vector3 start = self.position, end = isRelative ? start + endValue : endValue;
        float elapsed = 0;
        Host.tweens.Add(dt =>
        {
            if (self == null) return false;
            elapsed += dt;
            self.position = elapsed >= duration ? end : Vector3.Lerp(start, end, elapsed / duration);
            return elapsed < duration;
        });
    }
}
