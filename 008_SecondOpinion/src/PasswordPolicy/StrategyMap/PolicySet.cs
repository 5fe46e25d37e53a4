namespace SecondOpinion.PasswordPolicy.StrategyMap
{
    public enum PolicySet
    {
        /// <summary>
        /// Each member's attribute maps it to the strategy type that enforces that policy set.
        /// </summary>
        [PolicySetMap(typeof(Strategies.DefaultStrategy))]
        Default, 

        //add new mapping for new policy sets here
        [PolicySetMap(typeof(Strategies.Complex1Strategy))]
        Complex1,

        [PolicySetMap(typeof(Strategies.Complex2Strategy))]
        Complex2
    }
}
