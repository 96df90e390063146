// Stand-in for the Spine runtime (spine-csharp): skeleton data, skins, slots, bones and the animation state.
// The skeleton data (the art) is missing: a placeholder knows any name it is asked for, and each of its
// animations lasts a short fixed time, so animations start, complete and end on the frame loop.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class ExposedList<T> : List<T>
    {
        public T[] Items => ToArray();
    }

    public class Animation
    {
        public string Name { get; }
        public float Duration { get; set; }
        public Animation(string name, float duration) { Name = name; Duration = duration; }
        public override string ToString() => Name;
    }

    public abstract class Timeline { }

    public class EventData
    {
        public string Name { get; }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }
        public EventData(string name) { Name = name; }
        public override string ToString() => Name;
    }

    public class Event
    {
        public EventData Data { get; }
        public float Time { get; }
        public int Int { get; set; }
        public float Float { get; set; }
        public string String { get; set; }
        public Event(float time, EventData data) { Time = time; Data = data; }
        public override string ToString() => Data.Name;
    }

    public class BoneData
    {
        public int Index { get; }
        public string Name { get; }
        public BoneData(int index, string name) { Index = index; Name = name; }
    }

    public class SlotData
    {
        public int Index { get; }
        public string Name { get; }
        public SlotData(int index, string name) { Index = index; Name = name; }
    }

    public class Bone
    {
        public BoneData Data { get; }
        public float X, Y, Rotation, ScaleX = 1, ScaleY = 1;
        public Bone(BoneData data) { Data = data; }
        public float WorldX => X;
        public float WorldY => Y;
        public override string ToString() => Data.Name;
    }

    public class Slot
    {
        public SlotData Data { get; }
        public Attachment Attachment { get; set; }
        public float R = 1, G = 1, B = 1, A = 1;
        public Slot(SlotData data) { Data = data; }
        public override string ToString() => Data.Name;
    }

    public class Attachment
    {
        public string Name { get; }
        internal UnityEngine.Material material;
        internal UnityEngine.Sprite sprite;
        public Attachment(string name) { Name = name; }
        public virtual Attachment Copy() => new Attachment(Name) { material = material, sprite = sprite };
        public override string ToString() => Name;
    }

    public class Skin
    {
        public class SkinEntry
        {
            public int SlotIndex { get; }
            public string Name { get; }
            public Attachment Attachment { get; }
            public SkinEntry(int slotIndex, string name, Attachment attachment) { SlotIndex = slotIndex; Name = name; Attachment = attachment; }
        }

        readonly Dictionary<(int, string), Attachment> _attachments = new Dictionary<(int, string), Attachment>();
        public string Name { get; }
        public Skin(string name) { Name = name ?? throw new ArgumentNullException(nameof(name)); }

        public ICollection<SkinEntry> Attachments
        {
            get
            {
                var list = new List<SkinEntry>();
                foreach (var kv in _attachments) list.Add(new SkinEntry(kv.Key.Item1, kv.Key.Item2, kv.Value));
                return list;
            }
        }

        public void SetAttachment(int slotIndex, string name, Attachment attachment) => _attachments[(slotIndex, name)] = attachment;
        public Attachment GetAttachment(int slotIndex, string name) => _attachments.TryGetValue((slotIndex, name), out var a) ? a : null;
        public void RemoveAttachment(int slotIndex, string name) => _attachments.Remove((slotIndex, name));
        public void AddSkin(Skin skin) { if (skin == null) return; foreach (var kv in skin._attachments) _attachments[kv.Key] = kv.Value; }
        public void CopySkin(Skin skin) { if (skin == null) return; foreach (var kv in skin._attachments) _attachments[kv.Key] = kv.Value?.Copy(); }
        public void Clear() => _attachments.Clear();
        public override string ToString() => Name;
    }

    /// <summary>Placeholder data for a skeleton whose exported file is missing: every animation, skin, slot,
    /// bone and event asked for by name exists (made the first time), animations last <see cref="PlaceholderDuration"/>
    /// and key <see cref="PlaceholderEvents"/> halfway.</summary>
    public class SkeletonData
    {
        public const float PlaceholderDuration = 0.5f;
        /// <summary>The events the project's rigs key (an attack's hit, a chest's appear, a hammer's hit, ...): a placeholder animation keys each at its middle.</summary>
        public static readonly string[] PlaceholderEvents = { "attack", "appear", "change", "disappear", "die", "get", "glow", "black", "hit", "event01" };
        /// <summary>Events the rigs key only in some animations, and never in a looped play: a slot machine's "glow" ends its
        /// reels' special, its "change" is in the refresh (not in the idle or the spin); a gallery's "change" is in its start;
        /// "get" is in a prize tile's get (not in the start its highlight plays each lap) and in a slot machine's down.</summary>
        public static readonly Dictionary<string, string[]> PlaceholderEventAnimations = new() { ["glow"] = new[] { "special" }, ["change"] = new[] { "refresh", "change", "start" }, ["get"] = new[] { "get", "down" } };
        public string Name { get; set; }
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();
        public ExposedList<Skin> Skins { get; } = new ExposedList<Skin>();
        public ExposedList<SlotData> Slots { get; } = new ExposedList<SlotData>();
        public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();
        public ExposedList<EventData> Events { get; } = new ExposedList<EventData>();
        public Skin DefaultSkin { get; }

        public SkeletonData() { DefaultSkin = new Skin("default"); Skins.Add(DefaultSkin); }

        static T Find<T>(List<T> list, string name, Func<string, T> make, Func<T, string> nameOf) where T : class
        {
            if (name == null) return null;
            foreach (var x in list) if (nameOf(x) == name) return x;
            var made = make(name);
            list.Add(made);
            return made;
        }

        public Animation FindAnimation(string name) => Find(Animations, name, n => new Animation(n, PlaceholderDuration), a => a.Name);
        public Skin FindSkin(string name) => Find(Skins, name, n => new Skin(n), s => s.Name);
        public SlotData FindSlot(string name) => Find(Slots, name, n => new SlotData(Slots.Count, n), s => s.Name);
        public BoneData FindBone(string name) => Find(Bones, name, n => new BoneData(Bones.Count, n), b => b.Name);
        public EventData FindEvent(string name) => Find(Events, name, n => new EventData(n), e => e.Name);
    }

    public class Skeleton
    {
        readonly Dictionary<string, Bone> _bones = new Dictionary<string, Bone>();
        readonly Dictionary<string, Slot> _slots = new Dictionary<string, Slot>();
        public SkeletonData Data { get; }
        public Skin Skin { get; set; }
        public float ScaleX { get; set; } = 1;
        public float ScaleY { get; set; } = 1;
        public float A = 1;

        public Skeleton(SkeletonData data) { Data = data ?? throw new ArgumentNullException(nameof(data)); }

        public Bone FindBone(string name)
        {
            if (name == null) return null;
            if (!_bones.TryGetValue(name, out var b)) _bones[name] = b = new Bone(Data.FindBone(name));
            return b;
        }

        public Slot FindSlot(string name)
        {
            if (name == null) return null;
            if (!_slots.TryGetValue(name, out var s)) _slots[name] = s = new Slot(Data.FindSlot(name));
            return s;
        }

        public void SetSkin(string skinName)
        {
            var skin = Data.FindSkin(skinName);
            SetSkin(skin);
        }

        public void SetSkin(Skin newSkin) { Skin = newSkin; }

        /// <summary>The attachment of this name for the slot, from the skin and then from the default skin.
        /// The placeholder art has every attachment asked for.</summary>
        public Attachment GetAttachment(int slotIndex, string attachmentName)
        {
            if (attachmentName == null) return null;
            var a = Skin?.GetAttachment(slotIndex, attachmentName) ?? Data.DefaultSkin.GetAttachment(slotIndex, attachmentName);
            if (a == null) Data.DefaultSkin.SetAttachment(slotIndex, attachmentName, a = new Attachment(attachmentName));
            return a;
        }

        public Attachment GetAttachment(string slotName, string attachmentName) => GetAttachment(Data.FindSlot(slotName).Index, attachmentName);

        public void SetAttachment(string slotName, string attachmentName)
        {
            var slot = FindSlot(slotName);
            slot.Attachment = attachmentName == null ? null : GetAttachment(slot.Data.Index, attachmentName);
        }

        public void SetToSetupPose() { SetBonesToSetupPose(); SetSlotsToSetupPose(); }
        public void SetBonesToSetupPose() { foreach (var b in _bones.Values) { b.X = b.Y = b.Rotation = 0; b.ScaleX = b.ScaleY = 1; } }
        public void SetSlotsToSetupPose() { foreach (var s in _slots.Values) { s.R = s.G = s.B = s.A = 1; } }
    }
}
