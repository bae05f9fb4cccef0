/* Base de datos central de usuarios: centros, sus escritorios y las descargas auxiliares */
create table SERVIDOR (
	CDSERVIDOR integer not null primary key,
	BD varchar(255),
	SERVER varchar(100),
	PUERTO integer,
	PASSBD varchar(60)
);

create table BELDERIX (
	LICENSE varchar(20),
	LICENSE2 varchar(20),
	ORDEN integer,
	CDSERVIDOR integer references SERVIDOR (CDSERVIDOR),
	IMAGELINK varchar(255),
	NOMUSU varchar(60),
	PASUSU varchar(60),
	SERVIDOR varchar(100),
	GABINETE varchar(100),
	MULTI char(1),
	NOMRED varchar(60)
);

create table ADMINS (
	EMAIL varchar(100),
	LICENSE varchar(20)
);

create table DESCARGAS (
	CDDESCARGA integer not null primary key,
	ARCHIVO varchar(255),
	BINARY blob sub_type 0
);

create table DESCARGAUSU (
	LICENSE varchar(20),
	CDDESCARGA integer references DESCARGAS (CDDESCARGA)
);

set term ^ ;

create procedure PCDESCARGAS (LICENSE varchar(20))
returns (CDDESCARGA integer, ARCHIVO varchar(255))
as
begin
	for select d.CDDESCARGA, d.ARCHIVO from DESCARGAS d
		where not exists (select 1 from DESCARGAUSU u where u.LICENSE = :LICENSE and u.CDDESCARGA = d.CDDESCARGA)
		order by d.CDDESCARGA
		into :CDDESCARGA, :ARCHIVO
	do
		suspend;
end^

set term ; ^
