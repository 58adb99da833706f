/*
 * Names the fade and idle stages between adventure and chapter views.
 */
using UnityEngine;

enum AdventureAnimationState
{
    AdventureIdle,
    AdventureFadeOut,
    ChapterFadeIn,
    ChapterIdle,
    ChapterFadeOut,
    AdventureFadeIn,
    AdventureBegin,
}
