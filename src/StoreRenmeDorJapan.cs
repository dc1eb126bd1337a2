namespace ETHotfix
{
    /// <summary>The Japanese RenmeDor store, as LoginChannelRenmeDorJapan mirrors LoginChannelRenmeDor.</summary>
    public class StoreRenmeDorJapan : StoreRenmeDor
    {
        public override string Name => "jp";
    }
}
