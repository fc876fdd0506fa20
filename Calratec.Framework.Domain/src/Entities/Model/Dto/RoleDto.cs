/*
 * Extends Role with a list of CurrentRoleListDto entries, each holding an integer Id and an
 * integer Name.
 */
using System.Collections.Generic;

namespace Calratec.Framework.Domain.Entities.Model.Dto
{
    public class RoleDto : Role
    {
        public List<CurrentRoleListDto> CurrentRoleList { get; set; }
    }

    public class CurrentRoleListDto
    {
        public int Id { get; set; }
        public int Name { get; set; }
    }
}
