// The dialog of the story scenes' comic panels.
using System.Collections.Generic;

namespace Host
{
    internal static class Stories
    {
        /// <summary>
        /// Builds one panel's lines from arguments that alternate speaker and text, and gives each
        /// line a fixed 2f value. The loop stops once no full pair remains, so a trailing unpaired
        /// item is ignored; five items give two lines. An item of the wrong type in either slot
        /// throws InvalidCastException.
        /// </summary>
        private static List<DialogInfo> Lines(params object[] items)
        {
            List<DialogInfo> lines = new List<DialogInfo>();
            for (int i = 0; i + 1 < items.Length; i += 2) lines.Add(new DialogInfo((Actor)items[i], (string)items[i + 1], 2f));
            return lines;
        }

        /// <summary>
        /// Each array element is one panel and holds that panel's lines in order; the third Intro
        /// panel has two lines, both by Red.
        /// </summary>
        public static readonly List<DialogInfo>[] Intro =
        {
            Lines(Actor.ScientistWhite, "The serum is ready. One drop and the garden grows overnight."),
            Lines(Actor.ScientistBlack, "Wait, that's the wrong flask!"),
            Lines(Actor.Red, "Why is my lawn moaning?", Actor.Red, "Time to visit the shop."),
        };

        /// <summary>
        /// Set2 to Set5 and End use the same layout: two panels with one line each.
        /// </summary>
        public static readonly List<DialogInfo>[] Set2 = { Lines(Actor.Red, "They keep coming."), Lines(Actor.Red, "I need better tools.") };
        public static readonly List<DialogInfo>[] Set3 = { Lines(Actor.Red, "Now they run."), Lines(Actor.ScientistWhite, "Side effects, I'm afraid.") };
        public static readonly List<DialogInfo>[] Set4 = { Lines(Actor.Red, "That one just exploded."), Lines(Actor.ScientistBlack, "Keep your distance!") };
        public static readonly List<DialogInfo>[] Set5 = { Lines(Actor.Red, "Birds. They throw birds now."), Lines(Actor.Moz, "I'll open the back room.") };
        public static readonly List<DialogInfo>[] End = { Lines(Actor.ScientistWhite, "The antidote works!"), Lines(Actor.Red, "Finally, some quiet.") };
    }
}
