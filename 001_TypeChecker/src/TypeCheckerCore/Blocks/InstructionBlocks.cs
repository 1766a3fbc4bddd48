using System.Runtime.Serialization;

namespace TypeCheckerCore
{
    /// <summary>
    /// An instruction that does something (sets a variable, validates the file, stops a loop...).
    /// </summary>
    [DataContract(Name = "ActionBlock", Namespace = "http://geap/typechecker/v01")]
    public class ActionBlock : CheckerBlock
    {
        protected override void OnDeserializing(StreamingContext context)
        {
            base.OnDeserializing(context);

            // no field initialiser runs on deserialization: Text's setter raises TextChanged
            TextChanged += delegate { };
        }
    }

    /// <summary>
    /// An instruction that tests a condition, then runs <see cref="ThenBlocks"/> if it holds or <see cref="ElseBlocks"/> if not.
    /// </summary>
    [DataContract(Name = "TestBlock", Namespace = "http://geap/typechecker/v01")]
    public class TestBlock : CheckerBlock
    {
        [DataMember]
        public CheckerBlockCollection ThenBlocks { get; private set; }

        [DataMember]
        public CheckerBlockCollection ElseBlocks { get; private set; }

        public TestBlock()
        {
            initialize();
        }

        protected override void OnDeserializing(StreamingContext context)
        {
            base.OnDeserializing(context);

            TextChanged += delegate { };
            initialize();
        }

        [OnDeserialized]
        private void onDeserialized(StreamingContext context)
        {
            ThenBlocks.Parent = this;
            ElseBlocks.Parent = this;
        }

        private void initialize()
        {
            ThenBlocks = new CheckerBlockCollection { Parent = this };
            ElseBlocks = new CheckerBlockCollection { Parent = this };
        }
    }

    /// <summary>
    /// An instruction that runs <see cref="DoBlocks"/> repeatedly (while a condition holds, for each line of the file...).
    /// </summary>
    [DataContract(Name = "LoopBlock", Namespace = "http://geap/typechecker/v01")]
    public class LoopBlock : CheckerBlock
    {
        [DataMember]
        public CheckerBlockCollection DoBlocks { get; private set; }

        public LoopBlock()
        {
            initialize();
        }

        protected override void OnDeserializing(StreamingContext context)
        {
            base.OnDeserializing(context);

            TextChanged += delegate { };
            initialize();
        }

        [OnDeserialized]
        private void onDeserialized(StreamingContext context)
        {
            DoBlocks.Parent = this;
        }

        private void initialize()
        {
            DoBlocks = new CheckerBlockCollection { Parent = this };
        }
    }
}
