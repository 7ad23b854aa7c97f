// Stand-in for UnityEngine.Playables' PlayableGraph and Playable and UnityEngine.Animations' clip and mixer playables: graph state, times and weights kept, nothing animated (the engine can't be had here).
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Playables
{
    public interface IPlayable
    {
        Playable GetHandle();
    }

    internal sealed class PlayableNode
    {
        public PlayableGraphData graph;
        public double time;
        public bool paused;
        public readonly List<float> weights = new List<float>();
        public readonly List<PlayableNode> inputs = new List<PlayableNode>();

        public bool Valid { get { return graph != null && graph.valid; } }
    }

    internal sealed class PlayableGraphData
    {
        public bool valid = true;
        public bool playing;
    }

    public struct Playable : IPlayable
    {
        internal PlayableNode node;

        public static Playable Null { get { return new Playable(); } }

        internal static Playable Create(PlayableGraph graph, int inputCount)
        {
            var n = new PlayableNode { graph = graph.data };
            for (int i = 0; i < inputCount; i++)
            {
                n.weights.Add(0f);
                n.inputs.Add(null);
            }
            return new Playable { node = n };
        }

        public Playable GetHandle() { return this; }

        public bool IsValid() { return node != null && node.Valid; }

        public void SetTime(double value) { if (IsValid()) node.time = value; }

        public double GetTime() { return IsValid() ? node.time : 0d; }

        public void Pause() { if (IsValid()) node.paused = true; }

        public void Play() { if (IsValid()) node.paused = false; }

        public int GetInputCount() { return IsValid() ? node.inputs.Count : 0; }

        public float GetInputWeight(int inputIndex)
        {
            return IsValid() && inputIndex >= 0 && inputIndex < node.weights.Count ? node.weights[inputIndex] : 0f;
        }

        public void SetInputWeight(int inputIndex, float weight)
        {
            if (IsValid() && inputIndex >= 0 && inputIndex < node.weights.Count)
            {
                node.weights[inputIndex] = weight;
            }
        }
    }

    public struct PlayableGraph
    {
        internal PlayableGraphData data;

        public static PlayableGraph Create(string name = null)
        {
            return new PlayableGraph { data = new PlayableGraphData() };
        }

        public bool IsValid() { return data != null && data.valid; }

        public bool IsPlaying() { return IsValid() && data.playing; }

        /// <summary>
        /// Only sets a flag here, so node times never advance, while Unity advances the time of a
        /// playing graph's playables each frame.
        /// </summary>
        public void Play() { if (IsValid()) data.playing = true; }

        public void Stop() { if (IsValid()) data.playing = false; }

        public void Destroy()
        {
            if (data != null)
            {
                data.valid = false;
                data.playing = false;
            }
        }

        public bool Connect<U, V>(U source, int sourceOutputPort, V destination, int destinationInputPort)
            where U : struct, IPlayable
            where V : struct, IPlayable
        {
            var src = source.GetHandle();
            var dst = destination.GetHandle();
            if (!IsValid() || !src.IsValid() || !dst.IsValid() || destinationInputPort < 0 || destinationInputPort >= dst.node.inputs.Count)
            {
                return false;
            }
            dst.node.inputs[destinationInputPort] = src.node;
            return true;
        }
    }
}

namespace UnityEngine.Animations
{
    public struct AnimationClipPlayable : IPlayable
    {
        private Playable handle;

        /// <summary>
        /// The clip is neither kept nor sampled here, unlike Unity, whose clip playable animates
        /// its target from it.
        /// </summary>
        public static AnimationClipPlayable Create(PlayableGraph graph, AnimationClip clip)
        {
            return new AnimationClipPlayable { handle = Playable.Create(graph, 0) };
        }

        public Playable GetHandle() { return handle; }

        public static implicit operator Playable(AnimationClipPlayable playable) { return playable.handle; }
    }

    public struct AnimationMixerPlayable : IPlayable
    {
        private Playable handle;

        /// <summary>
        /// normalizeWeights is ignored here, so weights are kept exactly as set, while Unity
        /// rescales them to sum to one when it is true.
        /// </summary>
        public static AnimationMixerPlayable Create(PlayableGraph graph, int inputCount = 0, bool normalizeWeights = false)
        {
            return new AnimationMixerPlayable { handle = Playable.Create(graph, inputCount) };
        }

        public Playable GetHandle() { return handle; }

        public bool IsValid() { return handle.IsValid(); }

        public void SetTime(double value) { handle.SetTime(value); }

        public void Pause() { handle.Pause(); }

        public float GetInputWeight(int inputIndex) { return handle.GetInputWeight(inputIndex); }

        public void SetInputWeight(int inputIndex, float weight) { handle.SetInputWeight(inputIndex, weight); }

        public static implicit operator Playable(AnimationMixerPlayable playable) { return playable.handle; }
    }

    public struct AnimationPlayableOutput
    {
        private Animator target;
        private Playable source;

        /// <summary>
        /// The graph and name are ignored here, so the output is not registered with the graph and
        /// never drives the Animator, unlike Unity.
        /// </summary>
        public static AnimationPlayableOutput Create(PlayableGraph graph, string name, Animator target)
        {
            return new AnimationPlayableOutput { target = target };
        }

        public void SetSourcePlayable<V>(V value) where V : struct, IPlayable
        {
            source = value.GetHandle();
        }
    }
}

public static class GraphVisualizerClient
{
    public static void Show(PlayableGraph graph, string name) { }
}
