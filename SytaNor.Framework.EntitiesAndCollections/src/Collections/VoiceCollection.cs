/*
 * Holds voice messages in a BindingList, so each add raises ListChanged. Find returns the first
 * item whose LocalCode equals the key exactly and case-sensitively. For an empty key or no match
 * it returns a new EmptyVoice, never null.
 */
using System;
using System.ComponentModel;

using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class VoiceCollection : BindingList<Voice>
    {
        public void AddRange(VoiceCollection items)
        {
            foreach (Voice voice in items)
            {
                Add(voice);
            }
        }

        public Voice Find(string localCode)
        {
            if (String.IsNullOrEmpty(localCode))
                return new EmptyVoice();

            foreach (Voice voice in this)
            {
                if (voice.LocalCode.Equals(localCode))
                    return voice;
            }

            return new EmptyVoice();
        }
    }
}
