namespace Net {
    /// <summary>The tutorial's configuration.</summary>
    public sealed class ConfigTutorial {
        /// <summary>
        /// Whether the hero has finished the tutorial, as the server sent it at login (0: not yet). It is kept where
        /// the screens read it: the match's tutorial flag, and each tutorial step of the master data.
        /// </summary>
        public static int tutFinish {
            get { return DataMaster.instance.tutorialSteps[0]; }
            set {
                GameLogic.GameController.isTutorial = value == 0;
                System.Array.Fill(DataMaster.instance.tutorialSteps, value);
            }
        }
    }
}
