/*
 * Succeeds at most once per interval, measured against the game's fixed timer in milliseconds. The
 * interval comes from a constant, the actor's attack rate or a custom property. Each success
 * stores the current time in the context data, and later ticks fail until more than the interval
 * has passed. BunkerCooldown mode instead tracks wave boundaries computed from elapsed seconds: it
 * succeeds once when a new wave index starts, otherwise fails, and raises a warning event when the
 * next wave is near.
 */
using DalviVan;
using DalviVan.BehaviorTree;

using Phoenix;

using UnityEngine;


namespace Phoenix {
    /// <summary>IntervalEx manages time with a fixed time to keep logic states synchronized on all clients.</summary>
    public class IntervalEx : BehaviorNode {
        public enum IntervalMode {
            Value,
            AttacksPerSecond,
            CustomVariable,
            BunkerCooldown
        }

        public class ContextData : BehaviorContextData
        {
            /// <summary>
            /// Starts at 0, so the first tick succeeds as soon as the fixed time exceeds the
            /// interval.
            /// </summary>
            public long LastUpdateTime;
            public bool FirstSkipped;

            /// <summary>
            /// Starts at 0, so wave 0 does not count as a wave change in BunkerCooldown mode.
            /// </summary>
            public int CurrentBunkerWave;
            /// <summary>
            /// Set once the about-to-spawn warning has fired for the current wave, and reset when
            /// the wave changes.
            /// </summary>
            public bool BunkerWaveWarningTriggered;
        }

        [ShowPropertyInInspector]
        public IntervalMode Mode {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = IntervalMode.Value)]
        public long IntervalTime {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = IntervalMode.CustomVariable)]
        public string IntervalTimeVar {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = IntervalMode.AttacksPerSecond)]
        public bool DecreaseByReloadTime {
            get;
            set;
        }

        /// <summary>
        /// Threshold in seconds, compared with the time left until the next wave.
        /// </summary>
        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = IntervalMode.BunkerCooldown)]
        public float EventWhenIntervalLessThan {
            get;
            set;
        }

        /// <summary>
        /// When set, the first tick for a context succeeds immediately without checking or
        /// recording time.
        /// </summary>
        [ShowPropertyInInspector]
        public bool SkipFirst {
            get;
            set;
        }

        public IntervalEx()
            : base() {
            this.SkipFirst = false;
        }

        protected override BehaviorStatus OnStart() {
            PhoenixGame game = this.BehaviorTree.Game as PhoenixGame;

            ContextData data = this.GetContextData<ContextData>();

            return base.OnStart();
        }

        protected override BehaviorStatus OnTick() {
            ContextData data = this.GetContextData<ContextData>();

            if (this.SkipFirst && !data.FirstSkipped) {
                data.FirstSkipped = true;
                return BehaviorStatus.Success;
            }

            PhoenixActor actor = this.BehaviorTree.BTContext.Actor as PhoenixActor;
            PhoenixGame game = this.BehaviorTree.Game as PhoenixGame;
            uint currentTime = game.Timer.FixedTimeInMiliseconds;

            float intervalTime = 0;
            if (this.Mode == IntervalMode.Value) {
                intervalTime = this.IntervalTime;
            } else if (actor != null) {
                if (this.Mode == IntervalMode.AttacksPerSecond) {
                    AttackingObjectData attackData = actor.GetObjectData<AttackingObjectData>();
                    // Without attacking data the interval stays 0, so any time elapsed since the
                    // last success is enough to pass.
                    if (attackData != null) {
                        if (attackData.AttacksPerSecond > 0) {
                            // Converts attacks per second into milliseconds, so 2 attacks per
                            // second give 500. With DecreaseByReloadTime the reload time is
                            // subtracted and the result clamped at 0.
                            intervalTime = (1 / attackData.AttacksPerSecond) * 1000;
                            if (this.DecreaseByReloadTime) {
                                intervalTime = Mathf.Max(0, intervalTime - attackData.ReloadTime);
                            }
                        } else {
                            // A non-positive attack rate fails the tick before any division
                            // happens.
                            return BehaviorStatus.Failure;
                        }
                    }
                } else if (this.Mode == IntervalMode.BunkerCooldown) {
                    BuildingData buildingData = actor.GetObjectData<BuildingData>();
                    float currentTimeInSeconds = game.Timer.FixedTimeInSeconds;
                    int currentWaveIndex = (int)((currentTimeInSeconds) / buildingData.Bunker_WaveTimer);

                    // Example: with a 30 second wave timer at 75 seconds, the wave index is 2 and
                    // 75 - 60 = 15 seconds have passed in that wave, so intervalTime becomes 15
                    // seconds left.
                    intervalTime = buildingData.Bunker_WaveTimer - ((currentTimeInSeconds - (buildingData.Bunker_WaveTimer * currentWaveIndex)) % buildingData.Bunker_WaveTimer);

                    // A changed wave index resets the warning, raises the event with -1 and
                    // succeeds once; every other BunkerCooldown tick fails.
                    if (data.CurrentBunkerWave != currentWaveIndex) {
                        data.CurrentBunkerWave = currentWaveIndex;
                        data.BunkerWaveWarningTriggered = false;
                        game.InvokeBunkerAboutToSpawn(actor, -1.0f);

                        return BehaviorStatus.Success;
                    } else {
                        bool hasValidUnits = false;
                        if (actor.PlayerMapBuilding.BunkerWaveUnits != null) {
                            // A wave counts as having units only if the list reaches its index and
                            // the entry there is not -1.
                            hasValidUnits = actor.PlayerMapBuilding.BunkerWaveUnits.Count > currentWaveIndex && actor.PlayerMapBuilding.BunkerWaveUnits[currentWaveIndex] != -1;
                        }

                        if (((intervalTime < this.EventWhenIntervalLessThan) && !data.BunkerWaveWarningTriggered) && hasValidUnits) {
                            game.InvokeBunkerAboutToSpawn(actor, intervalTime);
                            data.BunkerWaveWarningTriggered = true;
                        }
                    }

                    return BehaviorStatus.Failure;
                } else if (actor != null) {
                    intervalTime = actor.ObjectData.CustomProperties.GetFloatValue(this.IntervalTimeVar);
                }
            }

            // The uint time is widened to long before subtracting, so the difference with
            // LastUpdateTime is computed in long.
            long actionTime = (long)currentTime - data.LastUpdateTime;

            // The comparison is strict: with a 500 ms interval and the last success at 1000, a
            // tick at 1500 fails and one at 1501 succeeds.
            if (actionTime > intervalTime) {
                data.LastUpdateTime = currentTime;
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }

        protected override BehaviorContextData CreateContextData() {
            return new ContextData();
        }
    }
}
