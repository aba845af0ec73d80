/*
 * Field roles 0 to 31 run from goalkeeper and sweeper through the back line, defensive midfield,
 * midfield, attacking midfield and forwards to strikers. Each line lists its places from right to
 * left.
 */
namespace FormationMaster06
{
    /// <summary>
    /// The role of a formation's position, with the integer code that the database stores and that
    /// Formation.RoleToString spells out.
    /// </summary>
    public enum ERole
    {
        Goalkeeper = 0,
        Sweeper = 1,
        Right_Wing_Back = 2,
        Right_Back = 3,
        Right_Central_Back = 4,
        Central_Back = 5,
        Left_Central_Back = 6,
        Left_Back = 7,
        Left_Wing_Back = 8,
        Right_Defensive_Midfielder = 9,
        Right_Central_Defensive_Midfielder = 10,
        Central_Defensive_Midfielder = 11,
        Left_Central_Defensive_Midfielder = 12,
        Left_Defensive_Midfielder = 13,
        Right_Wing_Midfielder = 14,
        Right_Midfielder = 15,
        Right_Central_Midfielder = 16,
        Central_Midfielder = 17,
        Left_Central_Midfielder = 18,
        Left_Midfielder = 19,
        Left_Wing_Midfielder = 20,
        Right_Advanced_Midfielder = 21,
        Right_Central_Advanced_Midfielder = 22,
        Central_Advanced_Midfielder = 23,
        Left_Central_Advanced_Midfielder = 24,
        Left_Advanced_Midfielder = 25,
        Right_Forward = 26,
        Central_Forward = 27,
        Left_Forward = 28,
        Right_Striker = 29,
        Central_Striker = 30,
        Left_Striker = 31,
        /// <summary>
        /// Substitute and Tribune come after every field role, so any value below 32 marks a place
        /// on the pitch.
        /// </summary>
        Substitute = 32,
        Tribune = 33
    }
}
