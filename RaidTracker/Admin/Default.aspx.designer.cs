namespace RaidTracker.Admin {
    
    
    public partial class Default {
    }
}
