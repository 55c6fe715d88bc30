// Stand-in for the SkinnedModel library's AnimationPlayer, which no package registry serves.
// Part7_Death only declares a field of it and calls nothing, so the class is empty.

namespace SkinnedModel
{
    class AnimationPlayer
    {
    }
}
