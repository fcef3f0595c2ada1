namespace TempleDeath
{
    public partial class Level
    {
        bool is_forster_in_down_left_position() { return false; }
        void go_forster_to_the_up() { }
        bool is_forster_board_reachable() { return false; }
        void go_on_forster_board() { }
        void dimension_evolve() { }
        void go_to_the_area_where_headable_rotating_platforms_are() { }
        bool downContactTrigger1HasBeenReached() { return false; }
        void onContactTrigger1() { }
        bool downContactTrigger2HasBeenReached() { return false; }
        void onContactTrigger2() { }
        void on_trolley_arrived() { }
        void on_deferred_platform_contact() { }
        void on_magma_contact() { }
    }
}
