namespace Contract.Common
{
    /// <summary>
    /// What every feature offers a caller that does not know its kind: its Feature metadata and
    /// the Device of its Profile.
    /// </summary>
    public interface IFeature
    {
        Device Device { get; set; }

        Feature Feature { get; }
    }
}
