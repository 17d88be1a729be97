/*
 * Three small records, each with an integer Id and a Timestamp. The constructors with arguments
 * fill every field and stamp the local time. The parameterless ones leave Timestamp at the
 * DateTime default. They set only Session to an empty string or Token to a fresh Guid.
 */
using System;

namespace dorladex.mrRPM.Persistence
{
    public class SessionInfo
    {
        public int Id { get; set; }

        public String Session { get; set; }

        public DateTime Timestamp { get; set; }

        public SessionInfo()
        {
            Session = string.Empty;
        }

        public SessionInfo(String session)
        {
            // Id is fixed at 1 here and in TokenInfo. SyncInfo instead takes its Id from the
            // caller.
            Id = 1;
            Session = session;
            Timestamp = DateTime.Now;
        }
    }

    public class TokenInfo
    {
        public int Id { get; set; }

        public Guid Token { get; set; }

        public DateTime Timestamp { get; set; }

        public TokenInfo()
        {
            Token = Guid.NewGuid();
        }

        public TokenInfo(Guid token)
        {
            Id = 1;
            Token = token;
            Timestamp = DateTime.Now;
        }

    }

    public class SyncInfo
    {
        public int Id { get; set; }

        public DateTime Timestamp { get; set; }

        public SyncInfo()
        {
        }

        public SyncInfo(int id)
        {
            Id = id;
            Timestamp = DateTime.Now;
        }
    }
}
