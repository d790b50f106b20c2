namespace AutomationMachine.Data.Licensing
{
    public enum Edition
    {
        Standard,
        Enterprise
    }
}
